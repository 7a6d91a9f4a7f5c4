/*
 * Checks that business-layer classes, used through their interfaces, read and write a new local
 * database for each test, and that the log helper writes a formatted error line to the current log
 * file. Each database test first calls UseNewDatabase, which points the static PersistenceProperty
 * settings at a fresh file. The xUnit collection makes these tests run one after another with the
 * other classes that change the same static settings.
 */
using System;
using System.IO;
using System.Linq;
using TELDARA.LOG;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.IBLL;
using ZENROVIA.Model;
using Xunit;

namespace Off_Line_Tools.Tests
{
    // The data layers: a BLL reached through its IBLL interface (local database made from the shipped
    // schema in a temp folder) and the program log.
    [Collection("Local database")]
    public class DataLayerTests
    {
        /// <summary>
        /// Both settings are static and are read by every later BLL and DataAccessFactory call, so
        /// each test resets them to a database of its own that holds no rows from earlier tests.
        /// </summary>
        static void UseNewDatabase()
        {
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            PersistenceProperty.ConnectionString = LocalDb.New("datalayer");
        }

        [Fact]
        public void HandoutRecordThroughInterfaceReachesLocalDatabase()
        {
            UseNewDatabase();
            IBLL_T_4_Distribution bll = new BLL_T_4_Distribution();
            // Nothing exists for P1/G1 before the insert, so this false shows that the database
            // starts empty.
            Assert.False(bll.IsFileHasHandout("P1", "G1"));
            Assert.True(bll.Insert("P1", "G1"));
            Assert.True(bll.IsFileHasHandout("P1", "G1"));
            // The same project with another group stays false, so the lookup matches on both ids.
            Assert.False(bll.IsFileHasHandout("P1", "G2"));
        }

        [Fact]
        public void StoredExpertStatusReadsAsTheStageOfItsNumber()
        {
            UseNewDatabase();
            IDataAccess db = DataAccessFactory.Instance.CreateDataAccess();
            foreach (string expert in new[] { "E1", "E2" })
            {
                // The result rows are written directly through the data-access layer with named
                // parameters. Each expert uses one id for both UUID and Expert_Id, so its result
                // row and sign row carry the same ids.
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@UUID", expert);
                parms.Add("@Expert_Id", expert);
                db.ExecuteNonQuery("insert into T_4_ExpertCompare_Result (UUID, Expert_Id, Proj_Id, PackGroup_Id) values (@UUID, @Expert_Id, 'P1', 'G1')", parms);
                // The status is stored as the text "3", not as a stage name.
                new BLL_T_4_Expert_Sign().InsertTableData(new T_4_Expert_Sign { UUID = expert, Expert_Id = expert, Proj_Id = "P1", PackGroup_Id = "G1", Arrive_Status = "3" });
            }
            IBLL_T_4_ExpertCompare_Result experts = new BLL_T_4_ExpertCompare_Result();
            // The export shows the stage name for the stored number, not the number, so both rows
            // read the same text for 3.
            Assert.Equal(new[] { "签到", "签到" }, experts.GetListForExport("P1", "G1").Select(e => e.Arrive_Status));

            IBLL_T_4_Expert_Sign signs = new BLL_T_4_Expert_Sign();
            // Sets stage 8 for every expert of P1/G1 in one call.
            signs.UpdateExperStatus("P1", "G1", 8);
            Assert.Equal(new[] { "投标优惠率评审汇总", "投标优惠率评审汇总" }, experts.GetListForExport("P1", "G1").Select(e => e.Arrive_Status));
            // This static call picks one expert by id and leaves the other arguments null, so only
            // E2 moves to the text for 11.
            BLL_T_4_Expert_Sign.UpdateArriveStatus("E2", null, null, null, 11);
            // The rows are sorted by expert id so the comparison does not depend on the order the
            // export returns.
            Assert.Equal(new[] { "投标优惠率评审汇总", "废标" }, experts.GetListForExport("P1", "G1").OrderBy(e => e.Expert_Id).Select(e => e.Arrive_Status));
        }

        [Fact]
        public void LogHelperWritesAnErrorLine()
        {
            // The Guid makes the message unique, so a match cannot come from a line that an
            // earlier run left in the same log file.
            string msg = "datalayer " + Guid.NewGuid().ToString("N");
            LogHelper.Createinstance("DAL").Error(new InvalidOperationException(msg));
            // The logger name given to Createinstance follows the level tag, and then come the
            // exception type and its message.
            Assert.Contains(File.ReadAllLines(TextLog.Instance.CurrentFileName), l => l.Contains("][Error][DAL: System.InvalidOperationException: " + msg));
        }
    }
}
