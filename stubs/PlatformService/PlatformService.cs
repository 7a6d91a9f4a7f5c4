// Stand-in for the procurement platform's web service that ZENROVIA.CommClass.JavaWebService and
// WebServiceHelper call. Start: mono PlatformService.exe <port> <data folder>  (listens on http://127.0.0.1:<port>/)
// Protocol: POST /<Method>?user=..&uid=..&org=..&<the call's own values>; body: file bytes (SetFile,
// SetFile_V) or UTF-8 XML (SetData). Answer 200 with the file bytes (GetFile) or UTF-8 text; 404 for an unknown method.
//   GetData [method, args]      the file <folder>/<method>.xml (method defaults to GetData), empty when missing
//   GetFile name                files/<name>, else files/<name>.<any extension>; empty when missing
//   SetFile, SetFile_V name [code]  stores the body as files/<new id><extension of name>, answers that name
//   SetData                     keeps the body as posted/<time>-<n>.xml, answers "01"
//   SetFileToAttachtable        appends "<attachId>\t<remoteName>" to attachtable.txt, answers "true"
//   GetUUID                     a new GUID
//   getUserIdByUserInfo, getOrgIdByUserInfo   UserId, OrgId of settings.txt
//   GetUserCheck account, pwd   "0" when settings.txt has Account.<account>=<pwd>, else "-1"
// settings.txt: lines key=value.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace PlatformService
{
    public class PlatformServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string folder;
        int posted;

        public PlatformServer(int port, string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(Path.Combine(folder, "files"));
            Directory.CreateDirectory(Path.Combine(folder, "posted"));
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        static void Main(string[] args)
        {
            using (new PlatformServer(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine("PlatformService on http://127.0.0.1:{0}/, data folder {1}", args[0], Path.GetFullPath(args[1]));
                Thread.Sleep(Timeout.Infinite);
            }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                string method = context.Request.Url.AbsolutePath.Trim('/');
                byte[] answer;
                try { answer = Answer(method, context.Request.QueryString, body.ToArray()); }
                catch (Exception ex) { answer = Encoding.UTF8.GetBytes(ex.Message); context.Response.StatusCode = 500; }
                if (answer == null) { answer = Encoding.UTF8.GetBytes("unknown method " + method); context.Response.StatusCode = 404; }
                Console.WriteLine("{0} {1} -> {2}", method, context.Request.Url.Query, context.Response.StatusCode);
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        byte[] Answer(string method, NameValueCollection q, byte[] body)
        {
            string files = Path.Combine(folder, "files");
            switch (method)
            {
                case "GetData":
                    string data = Path.Combine(folder, Path.GetFileName(q["method"] ?? "GetData") + ".xml");
                    return Text(File.Exists(data) ? File.ReadAllText(data) : "");
                case "GetFile":
                    string name = Path.GetFileName(q["name"]);
                    string file = File.Exists(Path.Combine(files, name)) ? Path.Combine(files, name)
                        : Directory.GetFiles(files, name + ".*").FirstOrDefault();
                    return file == null ? new byte[0] : File.ReadAllBytes(file);
                case "SetFile":
                case "SetFile_V":
                    string stored = Guid.NewGuid().ToString("N") + Path.GetExtension(q["name"]);
                    File.WriteAllBytes(Path.Combine(files, stored), body);
                    return Text(stored);
                case "SetData":
                    File.WriteAllBytes(Path.Combine(folder, "posted", string.Format("{0:yyyyMMddHHmmssfff}-{1}.xml", DateTime.Now, ++posted)), body);
                    return Text("01");
                case "SetFileToAttachtable":
                    File.AppendAllText(Path.Combine(folder, "attachtable.txt"), q["attachId"] + "\t" + q["remoteName"] + Environment.NewLine);
                    return Text("true");
                case "GetUUID":
                    return Text(Guid.NewGuid().ToString());
                case "getUserIdByUserInfo":
                    return Text(Setting("UserId"));
                case "getOrgIdByUserInfo":
                    return Text(Setting("OrgId"));
                case "GetUserCheck":
                    return Text(q["pwd"] != null && Setting("Account." + q["account"]) == q["pwd"] ? "0" : "-1");
            }
            return null;
        }

        string Setting(string key)
        {
            string path = Path.Combine(folder, "settings.txt");
            return File.Exists(path) ? File.ReadAllLines(path).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1).Trim()).FirstOrDefault() : null;
        }

        static byte[] Text(string text)
        {
            return Encoding.UTF8.GetBytes(text ?? "");
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
