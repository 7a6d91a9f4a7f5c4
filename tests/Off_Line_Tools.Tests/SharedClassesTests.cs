/*
 * Tests three shared classes. WaitForm is shown over a host form on its own STA UI thread and is
 * closed from another thread. UploadXml is built from tender-file rows in a fresh local database
 * and must keep only the chosen package groups. DataTransfer converts budgets between yuan and
 * ten-thousand-yuan units.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Off_Line_Tools.DORRIZA.Cls;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using Xunit;

namespace Off_Line_Tools.Tests
{
    // The program's shared classes: the wait window over its .resx image, the tender-file upload XML, money units.
    [Collection("Local database")]
    public class SharedClassesTests
    {
        [Fact]
        public void WaitFormShowsWithItsImageAndClosesFromAWorkerThread()
        {
            // These are set on the UI thread and read on the test thread only after Join.
            Exception error = null;
            bool shownWithImage = false, closed = false;
            Thread ui = new Thread(() =>
            {
                Form host = new Form();
                // The wait window is shown from the host's Shown handler, so the host's handle
                // exists and its message loop is running.
                host.Shown += (s, e) =>
                {
                    try
                    {
                        WaitForm.Show(host, true);
                        // Single fails if there is not exactly one FrmWait open.
                        FrmWait wait = Application.OpenForms.OfType<FrmWait>().Single();
                        PictureBox picture = (PictureBox)wait.Controls[0].Controls[0];
                        shownWithImage = wait.Visible && picture.Visible && picture.Image != null;
                        // The handler is attached before the close starts, so the close cannot be
                        // missed. Closing the host ends Application.Run and so ends the thread.
                        wait.FormClosed += (s2, e2) => { closed = true; host.Close(); };
                        // The close runs on a new worker thread, not on the UI thread.
                        new Thread(WaitForm.Close).Start();
                    }
                    catch (Exception ex) { error = ex; host.Close(); }
                };
                Application.Run(host);
            });
            // Windows Forms needs an STA thread, and the apartment state must be set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Waits at most 30 seconds. False means the loop never ended.
            Assert.True(ui.Join(30000), "the wait window did not close");
            Assert.Null(error);
            Assert.True(shownWithImage);
            Assert.True(closed);
            Assert.True(WaitForm.Closed);
        }

        [Fact]
        public void UploadXmlHoldsTheTenderFilesOfTheChosenPackageGroupsOnly()
        {
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            PersistenceProperty.ConnectionString = LocalDb.New("shared");
            BLL_T_3_BidTender_File bll = new BLL_T_3_BidTender_File();
            // There are four rows. G2 of P1 and G1 of P2 are decoys, so only F1 and F3 belong in
            // the XML.
            bll.InsertBidTender_File("P1", "G1", "F1", "U1", "S1");
            bll.InsertBidTender_File("P1", "G2", "F2", "U1", "S1");
            bll.InsertBidTender_File("P1", "G3", "F3", "U1", "S1");
            bll.InsertBidTender_File("P2", "G1", "F4", "U1", "S1");

            UploadXml upload = new UploadXml();
            // Clear empties the builder first, so only the rows added next are in it.
            upload.Clear();
            upload.AddTenderFile("P1", new[] { "G1", "G3" });

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(upload.InnerXmlString);
            XmlNodeList rows = doc.SelectNodes("/TABLELIST/T_3_BidTender_FileLIST/T_3_BidTender_File");
            // The ids are sorted, so the comparison does not depend on the row order in the XML.
            Assert.Equal(new[] { "F1", "F3" }, rows.Cast<XmlNode>().Select(r => r["FILE_ID"].InnerText).OrderBy(f => f));
            Assert.All(rows.Cast<XmlNode>(), r => Assert.Equal("P1", r["PROJ_ID"].InnerText));
            Assert.Equal("S1", rows[0]["SUPPLY_ID"].InnerText);
        }

        [Fact]
        public void BudgetConvertsBetweenYuanAndTenThousandYuan()
        {
            // Dividing 25000 yuan by 10000 gives 2.5, and multiplying 2.5 by 10000 gives 25000
            // back.
            Assert.Equal(2.5, DataTransfer.UintYuanTOWanYuan(25000));
            Assert.Equal(25000, DataTransfer.UnitWanYuanToYuan(2.5));
        }
    }
}
