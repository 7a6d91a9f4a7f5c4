/*
 * Covers code that reaches outside the program: file transfers to local FTP and SFTP servers,
 * envelope encryption with a certificate read from a key file, and rating criteria read from a
 * spreadsheet. The transfer tests write the login with the program's serializer, read it back,
 * drive the upload and download objects, and record their events in a list whose order is
 * asserted. The certificate tests write config/jitkey.ini before each test and delete it after, so
 * its presence or absence is the key being inserted or removed. The spreadsheet test reaches
 * private methods by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.PubControl;
using TELDARA.ARGS;
using TELDARA.NET.WebRequest;
using TELDARA.NET.WebRequest.FTP;
using TELDARA.SERIALIZATION;
using Xunit;
using ZENROVIA.CommClass;
using ZENROVIA.Financial.DBUtility;
using ZENROVIA.Model;

namespace Off_Line_Tools.Tests
{
    // Transfers through the file servers that .ci/servers.sh starts on 127.0.0.1 (FTP 21, SFTP 2222),
    // with the login kept in config/userTokenFtp and config/userTokenSftp as the program reads it.
    public class OutsideTransferTests : IDisposable
    {
        /// <summary>
        /// A fresh temp folder per test instance, deleted with its contents in Dispose.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "outside_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// 300000 bytes of content; Random(7) always produces the same sequence, so uploads and
        /// downloads are compared against repeatable data.
        /// </summary>
        readonly byte[] data = new byte[300000];

        public OutsideTransferTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "down"));
            // The serializer writes the login under the program's config folder, which must exist
            // first.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config"));
            new Random(7).NextBytes(data);
        }

        public void Dispose() { Directory.Delete(folder, true); }

        /// <summary>
        /// The probe fails fast, with a hint, when nothing listens on the port within 3 s. The
        /// token is then serialized under the mode name and deserialized, so the caller gets the
        /// login exactly as the program reads it from file; the user name doubles as the password.
        /// </summary>
        static WebRequestUserToken Token(string mode, int port, string user)
        {
            using (TcpClient probe = new TcpClient())
                Assert.True(probe.ConnectAsync("127.0.0.1", port).Wait(3000), "start the file servers: bash .ci/servers.sh");
            UserTokenSerializationDES us = new UserTokenSerializationDES();
            us.Serialize(new WebRequestUserToken("127.0.0.1", port, user, user), mode);
            return us.Deserialize(mode);
        }

        [Fact]
        public void FtpUploadAndDownloadGiveTheSameBytes()
        {
            WebRequestUserToken token = Token("FTP", 21, "ftptest");
            // a login file holding another type is refused before that type is made
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => new UserTokenSerializationDES().Deserialize(new SerializationClass<List<string>>().Serialize(new List<string>())));
            string name = "bid" + Guid.NewGuid().ToString("N") + ".doc";
            File.WriteAllBytes(Path.Combine(folder, name), data);
            // Every handler below appends to this one list, so its final content shows which
            // events fired and in what order.
            var done = new List<string>();

            FTPWebRequest2 up = new FTPWebRequest2(token);
            up.FileNames.Add(new FileNames { LocalFileName = Path.Combine(folder, name), RemoteFileName = name });
            up.OnceComplete += (s, e) => done.Add("up once");
            up.AllComplete += (s, e) => done.Add("up all");
            // Recording the error text puts any failure into the list, where the sequence
            // assertion shows it.
            up.Error += (s, e) => done.Add("error " + e.Arg1[0]);
            up.IsStart = true;
            up.Upload();

            // A separate object downloads, using only the remote name; the file is written under
            // that name into the folder given to Download.
            FTPWebRequest2 down = new FTPWebRequest2(token);
            down.FileNames.Add(new FileNames { RemoteFileName = name });
            down.AllComplete += (s, e) => done.Add("down all");
            down.Error += (s, e) => done.Add("error " + e.Arg1[0]);
            down.IsStart = true;
            down.Download(Path.Combine(folder, "down"));

            // One file was uploaded, so exactly one OnceComplete precedes the upload's
            // AllComplete, followed by the download's AllComplete; any error entry breaks the
            // equality.
            Assert.Equal(new[] { "up once", "up all", "down all" }, done);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, "down", name)));

            // Paused before the first block (the pause button of FrmSelectTenderFile_Ftp), then resumed.
            string paused = "paused" + name;
            // A second file under another name, so the paused upload does not reuse the first
            // one's remote file.
            File.WriteAllBytes(Path.Combine(folder, paused), data);
            FTPWebRequest2 again = new FTPWebRequest2(token);
            again.FileNames.Add(new FileNames { LocalFileName = Path.Combine(folder, paused), RemoteFileName = paused });
            Thread sender = null;
            // Ready records the thread the upload loop runs on, so the polling below can see when
            // that thread blocks.
            again.Ready += (s, e) => sender = Thread.CurrentThread;
            again.IsStart = true;
            again.IsPause = true;
            // Upload runs on a pool thread because, paused, it blocks until resumed.
            Task upload = Task.Run(() => again.Upload());
            // resumed only once the loop waits on the pause
            while (!upload.IsCompleted && (sender == null || (sender.ThreadState & ThreadState.WaitSleepJoin) == 0)) Thread.Sleep(10);
            // Setting IsStart again is what lets the paused upload go on.
            again.IsStart = true;
            // Ten seconds for the rest of the upload once resumed.
            Assert.True(upload.Wait(10000));
            // The earlier download object is reused with only the remote name changed.
            down.FileNames[0].RemoteFileName = paused;
            down.Download(Path.Combine(folder, "down"));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, "down", paused)));
        }

        [Fact]
        public void FtpLoginRefusedRaisesErrorNotCompletion()
        {
            // Called only for the server check and the saved login; the uploads below use a wrong
            // password.
            Token("FTP", 21, "ftptest");
            File.WriteAllBytes(Path.Combine(folder, "a.doc"), data);
            var done = new List<string>();
            FTPWebRequest2 up = new FTPWebRequest2(new WebRequestUserToken("127.0.0.1", 21, "ftptest", "wrong"));
            up.FileNames.Add(new FileNames { LocalFileName = Path.Combine(folder, "a.doc"), RemoteFileName = "a" + Guid.NewGuid().ToString("N") });
            up.AllComplete += (s, e) => done.Add("all");
            // The handler casts the first argument to string; the final assertion expects exactly
            // the timeout text.
            up.Error += (s, e) => done.Add((string)e.Arg1[0]);
            up.IsStart = true;
            up.Upload();
            // the other FTP class, refused in its transfer callback, throws the refusal from Upload and completes nothing
            FTPWebRequest other = new FTPWebRequest(new FtpLoginInfo("127.0.0.1", 21, "ftptest", "wrong"));
            other.FileNames.Add(new FileNames { LocalFileName = Path.Combine(folder, "a.doc"), RemoteFileName = "b" + Guid.NewGuid().ToString("N") });
            other.AllComplete += (s, e) => done.Add("all");
            // This class must throw WebException from Upload instead of raising events.
            Assert.Throws<System.Net.WebException>(() => other.Upload());
            // A single entry: FTPWebRequest2 raised Error with its message and no completion, and
            // the second class, which threw, added nothing.
            Assert.Equal(new[] { "ftp server 连接超时，请检查设置" }, done);
        }

        [Fact]
        public void SftpUploadRaisesCompletionAndDownloadGivesTheSameBytes()
        {
            WebRequestUserToken token = Token("SFTP", 2222, "sftptest");
            File.WriteAllBytes(Path.Combine(folder, "bid.doc"), data);
            string remote = "tmp" + Guid.NewGuid().ToString("N") + ".doc";
            var done = new List<string>();

            // The constructor takes ip, user, password, port, an order unlike the token's.
            OperateBySFtp sftp = new OperateBySFtp(token.Ip, token.UserID, token.Password, token.Port);
            // OnceComplete carries the remote name, so the list below expects the remote file name
            // first, then "all".
            sftp.OnceComplete += (s, e) => done.Add(e.Arg1);
            sftp.AllComplete += (s, e) => done.Add("all");
            // Keys are local file names in the folder, values the names on the server.
            Assert.True(sftp.UploadFiles(folder, new Dictionary<string, string> { { "bid.doc", remote } }));
            Assert.Equal(new[] { remote, "all" }, done);

            // A file missing on the server is counted as an error; the others still come down.
            int total = 0, errors = 0;
            var files = new Dictionary<string, string> { { "1", remote }, { "2", "tmpmissing.doc" } };
            // DownLoadFiles still returns true with one of two files missing; total counts both
            // and errors counts the missing one.
            Assert.True(sftp.DownLoadFiles(files, Path.Combine(folder, "down"), ref total, ref errors));
            Assert.Equal(2, total);
            Assert.Equal(1, errors);
            // The downloaded file is saved under the remote name with "tmp" taken out, here
            // bid....doc from tmpbid....doc.
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, "down", remote.Replace("tmp", ""))));
        }
    }

    // The USB-key certificate client: the inserted key is config/jitkey.ini beside the program.
    public class OutsideCertificateTests : IDisposable
    {
        /// <summary>
        /// Beside the program in config, where the certificate client looks for the key.
        /// </summary>
        readonly string keyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "jitkey.ini");
        readonly string folder = Path.Combine(Path.GetTempPath(), "outside_" + Guid.NewGuid().ToString("N"));

        public OutsideCertificateTests()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(keyFile));
            Directory.CreateDirectory(folder);
            // Every test starts with the certificate numbered CERT-0001 present.
            InsertKey("CERT-0001");
        }

        public void Dispose()
        {
            // Without deleting it, the key would stay inserted for whatever runs next.
            File.Delete(keyFile);
            Directory.Delete(folder, true);
        }

        void InsertKey(string certNo)
        {
            // A comment line, then numbered entries; GetCertInfo reads entry 2 as the certificate
            // number and entry 9 as the holder's name, as the first test asserts.
            File.WriteAllLines(keyFile, new[] { "; stand-in USB key", "0=1234567890", "2=" + certNo, "9=某某科技有限公司" });
        }

        [Fact]
        public void DiscountEnvelopeOpensToTheSameTextAndCertificateFieldsReadBack()
        {
            // The second argument picks the numbered entry of the key file: 9 gives the name line,
            // 2 the certificate number.
            Assert.Equal("某某科技有限公司", new JITDHelperEx("MY", "SEC", "", 1).GetCertInfo("SEC", 9, ""));
            Assert.Equal("CERT-0001", new JITDHelperEx("MY", "SC", "", 1).GetCertInfo("SC", 2, ""));

            // Sealed by JITDHelperEx with last argument 1 and opened by JITDHelper with 0; the
            // envelope must be non-empty and must not hold the plain text.
            string envelope = new JITDHelperEx("MY", "SEC", "", 1).EncryptEnvelopStr("12.5");
            Assert.NotEqual("", envelope);
            Assert.DoesNotContain("12.5", envelope);
            string text;
            Assert.True(new JITDHelper("MY", "SEC", "", 0).DecryptEnvelopStr(envelope, out text));
            Assert.Equal("12.5", text);
        }

        [Fact]
        public void EnvelopeOfAnotherCertificateDoesNotOpen()
        {
            string envelope = new JITDHelper("MY", "SEC", "", 1).EncryptEnvelopStr("8");
            // Replacing the key file swaps in another certificate between sealing and opening.
            InsertKey("CERT-0002");
            string text;
            // Opening fails with the wrong certificate and the output text comes back as "0".
            Assert.False(new JITDHelper("MY", "SEC", "", 0).DecryptEnvelopStr(envelope, out text));
            Assert.Equal("0", text);
        }

        [Fact]
        public void FileEnvelopeOpensIntoTheSaveFolder()
        {
            string src = Path.Combine(folder, "投标文件.doc");
            File.WriteAllBytes(src, new byte[] { 1, 2, 3, 0, 255 });
            string dst = Path.Combine(folder, "投标文件_EncryptFile.doc");
            string error = null;
            // The bytes include 0 and 255 so binary content is checked, not just text; success
            // leaves the error string empty.
            Assert.True(new JITDHelperEx("MY", "SEC", "", 1).CreateEnvelopeFromFile_BigData(src, dst, ref error));
            Assert.Equal("", error);
            // Opened into a folder named "open"; the recovered file takes the source's name,
            // without the _EncryptFile suffix of the envelope.
            Assert.True(new JITDHelper("MY", "SEC", "", 0).DecryptEnvelopEx(dst, Path.Combine(folder, "open")));
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(Path.Combine(folder, "open", "投标文件.doc")));
        }

        [Fact]
        public void WithoutKeyEncryptionFailsWithTheClientMessage()
        {
            // Removing the file is the same as pulling the key out.
            File.Delete(keyFile);
            string src = Path.Combine(folder, "a.doc");
            File.WriteAllText(src, "x");
            string error = null;
            // File encryption reports failure through its return value and the error argument.
            Assert.False(new JITDHelper("MY", "SEC", "", 1).EncryptEnvelopEx(src, src + ".env", ref error));
            Assert.Equal("未找到证书，请确认Ukey已插入", error);
            // String encryption answers an empty string instead of throwing.
            Assert.Equal("", new JITDHelperEx("MY", "SEC", "", 1).EncryptEnvelopStr("12.5"));
            // Reading a certificate field throws an Exception carrying the same message.
            Assert.Equal(error, Assert.Throws<Exception>(() => new JITDHelperEx("MY", "SC", "", 1).GetCertInfo("SC", 2, "")).Message);
        }
    }

    // Rating criteria imported from a spreadsheet (Data/RatingQuota.xls, made with python3-xlwt): row 0 names the
    // columns, row 1 is skipped; the first data row is the scheme, groups carry the kind down to their criteria.
    [Collection("Local database")]
    public class OutsideSpreadsheetTests
    {
        /// <summary>
        /// Every test gets its own database from LocalDb.New and points the persistence layer at
        /// it.
        /// </summary>
        public OutsideSpreadsheetTests()
        {
            PersistenceProperty.DatabaseType = DatabaseType.OleDBSupported;
            PersistenceProperty.ConnectionString = LocalDb.New("outside");
        }

        /// <summary>
        /// Finds a non-public instance method by name and calls it with one argument; a wrong name
        /// gives null and a NullReferenceException, and an exception inside the method arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        static object Call(object target, string method, object arg)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new[] { arg });
        }

        [Fact]
        public void RatingCriteriaComeFromTheSpreadsheetRows()
        {
            // A throw-away TreeView is enough to build the quota object; the ids fill the rows the
            // helper makes.
            Cls_PackGroupRatingQuota quota = new Cls_PackGroupRatingQuota(new TreeView(), false)
            { ProjectID = "P1", PackGroupID = "PG1", TemplateID = "T1", MethodID = "M0" };
            Cls_PakQuotaImportHelper helper = new Cls_PakQuotaImportHelper(quota);

            // GetExcelData returns the sheet as a DataSet whose first table holds the rows.
            DataSet ds = (DataSet)Call(helper, "GetExcelData", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "RatingQuota.xls"));
            DataTable table = ds.Tables[0];
            Assert.Equal("编号,上级编号,名称,类别,评审说明,最高分,最低分,分值,权重",
                string.Join(",", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            // The header row has become the column names and the skipped row is gone, leaving
            // seven data rows.
            Assert.Equal(7, table.Rows.Count);
            // Column 2 of the first data row holds the scheme's name.
            Assert.Equal("综合评分法", table.Rows[0][2]);

            // Of the seven rows only four become criteria; the scheme row and the group rows
            // produce no T_4_Rating_Quota.
            List<T_4_Rating_Quota> list = (List<T_4_Rating_Quota>)Call(helper, "GenerateRatingQuota", ds);
            Assert.Equal(new[] { "类似项目业绩", "合同金额", "企业资质", "投标报价" }, list.Select(q => q.Quota_Nm));
            // The kind comes down from each criterion's group: three share "01" and the price
            // criterion has "02".
            Assert.Equal(new[] { "01", "01", "01", "02" }, list.Select(q => q.Quota_Kind));
            Assert.Equal(new[] { "1", "2", "1", "1" }, list.Select(q => q.Quota_level));
            // The level-2 criterion links to the first criterion's generated Quota_Id, so parents
            // are resolved to the new ids.
            Assert.Equal(list[0].Quota_Id, list[1].Parent_Quota_Id);
            Assert.Equal(new[] { "10", "4", "5", "30" }, list.Select(q => q.Quota_Score));
            // Weights stay text; criteria with no weight in the sheet get "0".
            Assert.Equal(new[] { "0.2", "0", "0", "0.3" }, list.Select(q => q.Quota_Weighting));
            Assert.Equal("0", list[3].Quota_Lowest);
        }
    }
}
