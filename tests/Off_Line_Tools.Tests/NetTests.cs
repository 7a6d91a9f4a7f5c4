/*
 * Runs one evaluation server for all tests in a second application domain built from a copy of the
 * test output folder, and calls it over loopback through the service factory or through raw
 * sockets. Static initialisation picks the port, copies the folder, passes the port into the new
 * domain and starts the listener there before any test runs. Other tests open their own
 * short-lived listeners on fresh ports to see how each side reacts when its peer stops early or is
 * suspended.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.IBLL;
using ZENROVIA.Net;
using ZENROVIA.Net.Client;
using ZENROVIA.Net.Server;
using Xunit;
using static Off_Line_Tools.Tests.Screens;

namespace Off_Line_Tools.Tests
{
    // The socket remote calls of 007: the evaluation server runs in an application domain of its own
    // (its own program folder and local database, as on the console's machine); the client calls the
    // ZENROVIA.IBLL interfaces through ServiceFactory over 127.0.0.1.
    [Collection("Local database")]
    public class NetTests
    {
        /// <summary>
        /// Static initialisers run in textual order, so Port is set before StartServerDomain reads
        /// it; swapping these two lines would hand the server port 0.
        /// </summary>
        static readonly int Port = FreePort();
        static readonly string ServerDir = StartServerDomain();

        static string StartServerDomain()
        {
            string dir = Path.Combine(Path.GetTempPath(), "netserver_" + Guid.NewGuid().ToString("N"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string f in Directory.GetFiles(bin, "*", SearchOption.AllDirectories))
            {
                // Cuts the output-folder prefix off each path so the copy keeps the same layout,
                // including the Data folder the server's connection string points into.
                string to = Path.Combine(dir, f.Substring(bin.Length).TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            // The base directory and the configuration file both point into the copy, so file
            // lookups in the new domain see the copied tree.
            AppDomain domain = AppDomain.CreateDomain("evaluation server", null, new AppDomainSetup
            {
                ApplicationBase = dir + Path.DirectorySeparatorChar,
                ConfigurationFile = Path.Combine(dir, Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile))
            });
            // The port must be stored before DoCallBack, because Main reads it back while the
            // callback runs; a failed start there fails this static initialiser and with it the
            // whole class.
            domain.SetData("port", Port);
            domain.DoCallBack(NetServerDomain.Main);
            return dir;
        }

        static T Service<T>() where T : class
        {
            ServiceFactory.RemoteIp = "127.0.0.1";
            ServiceFactory.RemotePort = Port.ToString();
            // Turning ShowError into a throw is what lets a server-side failure reach the test as
            // an InvalidOperationException carrying the message.
            ServiceFactory.ShowError = msg => { throw new InvalidOperationException(msg); };
            return ServiceFactory.CreateService<T>();
        }

        [Fact]
        public void ExpertLoginIsCheckedByTheServersLocalDatabase()
        {
            IBLL_T_4_ExpertCompare_Result experts = Service<IBLL_T_4_ExpertCompare_Result>();
            Assert.Equal("0", experts.ExpertLoginAuthentication("zhang", "pw"));
            Assert.Equal("-1", experts.ExpertLoginAuthentication("zhang", "wrong"));
            Assert.Equal("-1", experts.ExpertLoginAuthentication("zhang", ""));
            Assert.Equal("-1", experts.ExpertLoginAuthentication("", ""));
            Assert.Equal("E1", Assert.Single(experts.GetExpertCompareResult("zhang", "pw", "P1", "G1")).Expert_Id);
        }

        [Fact]
        public void ACallThatFailsOnTheServerReachesTheClientAsTheServersError()
        {
            IBLL_T_4_Proj_Info projects = Service<IBLL_T_4_Proj_Info>();
            // Run on a task so that a client which never gets an answer shows up as WaitAny timing
            // out after 10 s instead of hanging; the task wraps the client's exception, hence
            // InnerException.
            Task call = Task.Run(() => projects.GetModelList("no_such_column = 1"));
            Assert.True(Task.WaitAny(new[] { call }, 10000) == 0, "the client is still waiting for the server's answer");
            Assert.Contains("no_such_column", Assert.IsType<InvalidOperationException>(call.Exception.InnerException).Message);
        }

        [Fact]
        public void AClientThatStopsInTheMiddleOfARequestIsClosedByTheServer()
        {
            using (Socket cut = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                cut.Connect("127.0.0.1", Port);
                // The header announces a 1000-byte body but only 10 bytes follow; Poll waits up to
                // 5,000,000 µs (5 s), and a readable socket whose Receive returns 0 means the
                // server closed its end.
                cut.Send(new Head { DataCount = 1000 }.ToSendBytes());
                cut.Send(new byte[10]);
                cut.Shutdown(SocketShutdown.Send); // the rest of the body never comes
                Assert.True(cut.Poll(5000000, SelectMode.SelectRead), "the server is still waiting for the rest of the body");
                Assert.Equal(0, cut.Receive(new byte[1]));
            }
            // The shared server must still answer afterwards, so dropping the broken client did
            // not stop its listener.
            Assert.Equal("0", Service<IBLL_T_4_ExpertCompare_Result>().ExpertLoginAuthentication("zhang", "pw"));
        }

        [Fact]
        public void AServerThatClosesWithoutAnAnswerGivesTheClientNoMessage()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, FreePort());
            server.Start();
            Task.Run(() => server.AcceptSocket().Close());
            ClientSocket client = new ClientSocket();
            string error;
            Assert.True(client.Connect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port, out error));
            client.SendData(new SocketMessage(), out error);
            Task<SocketMessage> answer = Task.Run(() => client.RecvData());
            // The socket and listener are closed before the asserts, so a failing check leaves
            // nothing open.
            bool ended = answer.Wait(5000);
            client.SocketObj.Close();
            server.Stop();
            Assert.True(ended, "the client is still waiting on a closed connection");
            Assert.Null(answer.Result);
        }

        [Fact]
        public void DownloadFileMethodStreamsTheFileToTheClientsFolder()
        {
            // The returned path is relative to the server's program folder, which is where
            // NetServerDomain.Main wrote the bytes.
            string name = Service<IBLL_T_4_BidTenderSign>().DownLoadFile("P1", "G1", "bid.enc");
            Assert.Equal(Path.Combine("G05", "DownFiles", "P1", "G1", "bid.enc"), name);
            // the client saves it under its program folder, as ClientSocket joins the two
            Assert.Equal(File.ReadAllBytes(Path.Combine(ServerDir, name)), File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + name));
        }

        [Fact]
        public void PackageServerTellsItsClientsWhenItIsSuspended()
        {
            // Registered under G9 in a shared static dictionary so GetRatingProjInfo can map this
            // port back to the group; the finally block removes it so the entry does not outlive
            // the test.
            ManagerServerObject server = new ManagerServerObject { HostName = "127.0.0.1", HostPort = FreePort(), SendStatus = new SendStatusMessage() };
            Assert.True(server.StartSocket());
            ServiceParasManage.DicPackageServerObject["G9"] = server;
            string received = null;
            ReceiveStatusMessage listener = new ReceiveStatusMessage { OnStatusChanged = m => received = m };
            new Thread(listener.StartListener) { IsBackground = true }.Start();
            try
            {
                Assert.Equal(new[] { "G9", "" }, new ZENROVIA.BLL.BLL_T_4_Proj_Info().GetRatingProjInfo(server.HostPort.ToString()));
                ServiceParasManage.AddDicClientPortSendStatusMessage(ClientRandomPort.RandomPort);
                // UDP: the listener thread may not be bound yet, or port 11000 busy, so suspend again until heard.
                for (int i = 0; i < 50 && received == null; i++) { server.SuspendSocket(); Thread.Sleep(100); }
                // For a port of 5000 the expected text would be Suspend[5000].
                Assert.Equal("Suspend[" + server.HostPort + "]", received);
            }
            finally
            {
                listener.StopListener();
                server.Close();
                ServiceParasManage.DicPackageServerObject.Remove("G9");
            }
        }
    }

    // Runs inside the server's domain: its local database with one expert and one encrypted
    // bid-opening file, then the listener as the evaluation role's main window starts it.
    static class NetServerDomain
    {
        /// <summary>
        /// Runs through DoCallBack inside the server domain, so BaseDirectory is the copied folder
        /// and the static settings made here belong to that domain alone.
        /// </summary>
        public static void Main()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            PersistenceProperty.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(dir, "Data", "Procure.mdb");
            SysConfig.RatingConsoleLoginAuthentication = "local";
            // Seeds the one account, password, project P1 and group G1 that the login test uses,
            // with E1 as the expert id it expects back.
            DataAccessFactory.Instance.CreateDataAccess().ExecuteNonQuery(
                "insert into T_4_ExpertCompare_Result (UUID, Expert_Id, Expert_Account, Expert_Pwd, Proj_Id, PackGroup_Id) values ('E1', 'E1', 'zhang', 'pw', 'P1', 'G1')", new QueryParameterCollection());
            string file = Path.Combine(dir, "G05", "DownFiles", "P1", "G1", "bid.enc");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 200, 0, 7 });
            ManagerServer.HostName = "127.0.0.1";
            ManagerServer.HostPort = (int)AppDomain.CurrentDomain.GetData("port");
            // A false start throws, so the failure surfaces through the test class's static
            // initialisation rather than as later connection timeouts.
            if (!ManagerServer.StartSocket()) throw new InvalidOperationException("server did not start");
        }
    }
}
