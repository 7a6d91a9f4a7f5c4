/*
 * Drives the local database through the program's own data-access layer: each test writes rows
 * with DalBase, DALCommon or a data-access object, reads them back, exports or imports them, and
 * asserts on the values or on the raw SQL result. The static connection string is made once for
 * the class, and the constructor points PersistenceProperty, DALCommon's shared connection and
 * SysConfig at it before every test. That way each call reaches the same file, whatever another
 * class in the collection set last. Rows are keyed by a per-instance GUID, so a test finds only
 * its own rows, except where a whole table is cleared.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Xunit;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.DAL;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Financial.DBUtility.OleDB;
using ZENROVIA.Model;

namespace Off_Line_Tools.Tests
{
    // The local database: the Access stand-in (stubs/OleDb) on a database it creates from the shipped schema
    // in a temp folder, reached through DalBase, DALCommon and the data-access class as the program does.
    // (The test names no OleDb type: both the stand-in's and the framework's are visible here.)
    [Collection("Local database")]
    public class OleDbStandInTests
    {
        /// <summary>
        /// Static, so it is built once and every test and theory case in the class shares the
        /// database file it names.
        /// </summary>
        static readonly string Jet = LocalDb.New("oledb");

        /// <summary>
        /// xUnit makes a new instance for each test and each theory case, so every run gets its own
        /// 32-hex-digit id, used as UUID, project id or organisation id to tell its rows apart.
        /// </summary>
        readonly string id = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Runs before every test; the other classes in the "Local database" collection set these
        /// same statics to their own files, so they are set again here each time.
        /// </summary>
        public OleDbStandInTests()
        {
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            PersistenceProperty.ConnectionString = Jet;
            DALCommon.Connection.ConnectionString = SysConfig.GetAccessSQL = Jet; // the program's one connection, made by an earlier test on its own file
        }

        [Fact]
        public void AttachmentRoundTripThroughDalBase()
        {
            // Add, GetModel, Update and Delete all go through the class's DalBase plumbing, so
            // this checks insert, select, update and delete SQL in that order.
            DAL_T_4_Attach_Files dal = new DAL_T_4_Attach_Files();
            DateTime est = new DateTime(2026, 3, 4, 5, 6, 7);
            // The non-ASCII file name and a time with seconds check that text and full date-time
            // survive the round trip.
            Assert.True(dal.Add(new T_4_Attach_Files { UUID = id, Attach_Id = id, File_Name = "报价.doc", File_Size = 12, Est_Date = est }));
            T_4_Attach_Files read = dal.GetModel(id);
            // Comparing one tuple asserts all three fields at once, and a failure shows every
            // value that differed.
            Assert.Equal(("报价.doc", 12, est), (read.File_Name, read.File_Size, read.Est_Date));

            read.File_Name = "资格.doc";
            read.File_Size = 34;
            Assert.True(dal.Update(read));
            // The value is read again from the database; the object in memory was already changed
            // by hand and would prove nothing.
            Assert.Equal(34, dal.GetModel(id).File_Size);

            Assert.True(dal.Delete(id));
            // After Delete, GetModel is expected to give null rather than throw.
            Assert.Null(dal.GetModel(id));
        }

        [Fact]
        public void ExpertSignRoundTripThroughDALCommon()
        {
            // Insert and update are static DALCommon-based calls; the update passes only the UUID
            // and the new status, so the row is matched by UUID.
            Assert.True(DAL_T_3_Expert_Sign.InsertTableData(new T_3_Expert_Sign { UUID = id, Expert_Id = "e1", Proj_Id = id, PackGroup_Id = "p1", Arrive_Status = "0", Arrive_Date = DateTime.Today }));
            Assert.True(DAL_T_3_Expert_Sign.UpdateArriveStatus(new T_3_Expert_Sign { UUID = id, Arrive_Status = "1" }));
            DataRow row = DAL_T_3_Expert_Sign.GetExpertSignInfoByID("e1", id, "p1").Tables[0].Rows[0];
            // Arrive_Date must still be today, so the status update that supplied no date must
            // leave the date column as inserted.
            Assert.Equal(("1", DateTime.Today), (row["Arrive_Status"].ToString(), (DateTime)row["Arrive_Date"]));

            // BatchDeleteData takes table names and empties each table, not just this test's row;
            // the lookup afterwards must find zero rows.
            DALCommon.BatchDeleteData(new[] { "T_3_Expert_Sign" });
            Assert.Equal(0, DAL_T_3_Expert_Sign.GetExpertSignInfoByID("e1", id, "p1").Tables[0].Rows.Count);
        }

        [Fact]
        public void LoginSavedLocallyIsCheckedByUserId()
        {
            DAL_UserInfo dal = new DAL_UserInfo();
            // The user is stored with the GUID as user id, then checked with a matching password,
            // a wrong one and an unknown user.
            Assert.True(dal.INsertUserInfo(id, "pw", "张三"));
            // getUserCheck answers with a code string: "0" for id and password matching, "2" for a
            // wrong password, "1" for an unknown id, as the next lines assert.
            Assert.Equal("0", dal.getUserCheck(id, "pw"));
            Assert.Equal("2", dal.getUserCheck(id, "wrong"));
            Assert.Equal("1", dal.getUserCheck("nobody", "pw"));
            Assert.Equal("张三", dal.getUserFullName(id));
        }

        [Fact]
        public void ExportSelectsEveryColumnOfTheSchemaWithNullDefaults()
        {
            // The SQL below uses "?" placeholders, so the values are bound in the order they are
            // added, not by their names.
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add("@UUID", id);
            parms.Add("@Proj_Id", id);
            parms.Add("@Assess_Value", "88");
            parms.Add("@Assessment_Supply", "A&B<1>");
            // Only four columns are given; every other column of T_4_Expert_Score_Total keeps its
            // schema default, which the export must still write.
            new DAL_T_4_Attach_Files().DataAccess.ExecuteNonQuery("insert into T_4_Expert_Score_Total(UUID,Proj_Id,Assess_Value,Assessment_Supply) values(?,?,?,?)", parms);
            string xml = new ManageExportDataNew(id, "gs5g04", null).GetXmlData();
            Assert.Contains("<UUID>" + id + "</UUID><PROJ_ID>" + id + "</PROJ_ID>", xml);
            Assert.Contains("<ASSESS_VALUE>88</ASSESS_VALUE>", xml);
            // No EXPERT_NM element may appear in the export.
            Assert.DoesNotContain("<EXPERT_NM>", xml);
            // Assess_Date was not inserted, yet an element holding yyyy-MM-dd HH:mm:ss text is
            // expected, so the value comes from the schema and is written in that format.
            Assert.Matches(@"<ASSESS_DATE>\d{4}-\d\d-\d\d \d\d:\d\d:\d\d</ASSESS_DATE>", xml);
            // "A&B<1>" must come out as entities; written raw, the ampersand and angle brackets
            // would make the XML malformed.
            Assert.Contains("<ASSESSMENT_SUPPLY>A&amp;B&lt;1&gt;</ASSESSMENT_SUPPLY>", xml);
            // LoadXml throws XmlException on malformed text, so this line is the well-formedness
            // check.
            new XmlDocument().LoadXml(xml);

            // the older export (ManageExportData, the DORRIZA/BELBELOR uploads) escapes as well
            new DAL_T_4_Attach_Files().DataAccess.ExecuteNonQuery("insert into T_3_Proj_Info(UUID,Proj_Id,Project_Nm) values('" + id + "','" + id + "','A&B<1>')");
            xml = new ManageExportData(new[] { id }, "gs5g01").GetXmlData();
            Assert.Contains("<PROJECT_NM>A&amp;B&lt;1&gt;</PROJECT_NM>", xml);
            new XmlDocument().LoadXml(xml);
        }

        [Fact]
        public void ImportWritesTheColumnsTheTableHas()
        {
            // One row template: {0} is the UUID, {1} the company name, and NOT_A_COLUMN is an
            // element the table lacks, which the import must leave out rather than fail on.
            string row = "<T_1_SUPPLY><UUID>{0}</UUID><ORG_ID>" + id + "</ORG_ID><SUPPLY_CN>{1}</SUPPLY_CN><NOT_A_COLUMN>x</NOT_A_COLUMN></T_1_SUPPLY>";
            ImportDataBLL bll = new ImportDataBLL();
            // Two rows with UUIDs id+"1" and id+"2", both under this test's Org_Id.
            bll.SetImportData("<TABLELIST><T_1_SUPPLYLIST>" + string.Format(row, id + "1", "甲公司") + string.Format(row, id + "2", "乙公司") + "</T_1_SUPPLYLIST></TABLELIST>");
            // the check GetBaseTable makes before the import clears no local project
            new DAL_T_4_Attach_Files().DataAccess.ExecuteNonQuery("insert into T_3_Proj_Info(UUID,Proj_Id) values('" + id + "','" + id + "')");
            Assert.False(bll.IsExistProject(false));
            // The project row inserted just above is still there, so IsExistProject(false) left it
            // in place.
            Assert.Equal(1, new DAL_T_4_Attach_Files().DataAccess.ExecuteScalar("select count(*) from T_3_Proj_Info where UUID='" + id + "'"));
            Assert.True(bll.ImportData(false));
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add("@Org_Id", id);
            // Both imported rows must be found under this Org_Id with names ending in the same
            // suffix: a count of 2.
            Assert.Equal(2, new DAL_T_4_Attach_Files().DataAccess.ExecuteScalar("select count(*) from T_1_Supply where Org_Id=? and Supply_Cn like '%公司'", parms));
        }

        [Theory]
        [InlineData("select top 1 Supply_Cn from T_1_Supply where Org_Id=? and Supply_Cn<=? order by Supply_Cn desc", "B")]
        [InlineData("select Supply_Cn from T_1_Supply where Org_Id=@Supply_Cn and Supply_Cn=@Org_Id", "B")]
        [InlineData("select Supply_Cn & '-' & Org_Id from T_1_Supply where Org_Id=? and Supply_Cn=?", "B-{id}")]
        [InlineData("select Supply_Cn+'.doc' from T_1_Supply where Org_Id=? and Supply_Cn=?", "B.doc")]
        [InlineData("select IIF(ISNULL(Supply_En),'none',Supply_En) from T_1_Supply where Org_Id=? and Supply_Cn=?", "none")]
        [InlineData("select FORMAT(IIF(ISNULL(Supply_En),Supply_Cn,Supply_En),'c') from T_1_Supply where Org_Id=? and Supply_Cn=?", "B")]
        [InlineData("select [t.Supply_Cn] from T_1_Supply t where t.Org_Id=? and t.Supply_Cn=?", "B")]
        [InlineData("select Supply_Cn from T_1_Supply where Org_Id=? and Supply_Cn=? and Supply_Cn='b'", "B")]
        [InlineData("select 'it''s @x ? & +' from T_1_Supply where Org_Id=? and Supply_Cn=?", "it's @x ? & +")]
        public void AccessSqlReadsAsInAccess(string sql, string expected)
        {
            IDataAccess db = new DAL_T_4_Attach_Files().DataAccess;
            // The three rows are inserted afresh for each case; every case has its own id, so
            // earlier cases' rows never match.
            foreach (string name in new[] { "A", "B", "C" })
            {
                db.ExecuteNonQuery("insert into T_1_Supply(UUID,Org_Id,Supply_Cn) values('" + Guid.NewGuid() + "','" + id + "','" + name + "')");
            }
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add("@Org_Id", id);
            // Added after @Org_Id, so it fills the second placeholder in every SQL text.
            parms.Add("@Supply_Cn", "B");
            // "{id}" in the expected value stands for this run's id, as in "B-" followed by the
            // GUID in the concatenation case.
            Assert.Equal(expected.Replace("{id}", id), db.ExecuteScalar(sql, parms));
        }

        [Fact]
        public void EngineErrorsComeAsJetErrors()
        {
            // ImportData.ExecuteSql takes Jet's E_FAIL for a repeated key; every engine error carries it.
            DbException e = Assert.ThrowsAny<DbException>(() => new DAL_T_4_Attach_Files().DataAccess.ExecuteNonQuery("insert into T_1_Supply(NoSuchColumn) values('x')"));
            // DbException derives from ExternalException, whose ErrorCode carries the HRESULT;
            // 0x80004005 is cast unchecked because it does not fit a positive int.
            Assert.Equal(unchecked((int)0x80004005), ((ExternalException)e).ErrorCode);
            // The file named by the fresh id is never created in the temp folder, so opening it
            // must also fail as a DbException.
            Assert.ThrowsAny<DbException>(() => new OLEDBDataAccess("Data Source=" + Path.Combine(Path.GetTempPath(), id + ".mdb")).ExecuteScalar("select 1"));
        }
    }
}
