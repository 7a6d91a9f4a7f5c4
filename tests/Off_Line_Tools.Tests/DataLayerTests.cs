using System;
using System.IO;
using TELDARA.LOG;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.IBLL;
using Xunit;

namespace Off_Line_Tools.Tests
{
    // The data layers: a BLL reached through its IBLL interface (local database made from the shipped
    // schema in a temp folder) and the program log.
    [Collection("Local database")]
    public class DataLayerTests
    {
        [Fact]
        public void HandoutRecordThroughInterfaceReachesLocalDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "datalayer_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Procure.mdb.sql"), Path.Combine(folder, "Procure.mdb.sql"));
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            PersistenceProperty.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(folder, "Procure.mdb");

            IBLL_T_4_Distribution bll = new BLL_T_4_Distribution();
            Assert.False(bll.IsFileHasHandout("P1", "G1"));
            Assert.True(bll.Insert("P1", "G1"));
            Assert.True(bll.IsFileHasHandout("P1", "G1"));
            Assert.False(bll.IsFileHasHandout("P1", "G2"));
        }

        [Fact]
        public void LogHelperWritesAnErrorLine()
        {
            string msg = "datalayer " + Guid.NewGuid().ToString("N");
            LogHelper.Createinstance("DAL").Error(new InvalidOperationException(msg));
            Assert.Contains(File.ReadAllLines(TextLog.Instance.CurrentFileName), l => l.Contains("][Error][DAL: System.InvalidOperationException: " + msg));
        }
    }
}
